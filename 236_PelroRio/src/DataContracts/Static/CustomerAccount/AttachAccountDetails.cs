/*
 * Holds one code-lookup record as a flat data contract: a lookup id, a pair of codes plus a
 * sub-code, visibility text, five Misc strings, Y/N flags kept as text, account type code and
 * description, and created and updated audit stamps. It contains no logic.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class AttachAccountDetails
    {
        /// <summary>
        /// No member sets Order, so DataContractSerializer writes members in ordinal alphabetical
        /// order, not in declaration order. AC_No_BasedYN is written first, and LookupID comes well
        /// after it.
        /// </summary>
        [DataMember]
        public Int64 LookupID { get; set; }
        [DataMember]
        public String Their_Code { get; set; }
        [DataMember]
        public String Our_Code { get; set; }
        [DataMember]
        public String Our_SubCode { get; set; }
        [DataMember]
        public String Visibility_Bitmap { get; set; }
        [DataMember]
        public String Misc1 { get; set; }
        [DataMember]
        public String Misc2 { get; set; }
        [DataMember]
        public String Misc3 { get; set; }
        [DataMember]
        public String Misc4 { get; set; }
        [DataMember]
        public String Misc5 { get; set; }
        [DataMember]
        public Int64 Entity_ID { get; set; }
        [DataMember]
        public String AC_Type_Desc { get; set; }
        [DataMember]
        public String Export_Code { get; set; }
        [DataMember]
        public String AC_No_BasedYN { get; set; }
        [DataMember]
        public String Tenor_BasedYN { get; set; }
        [DataMember]
        public String AC_No_RequiredYN { get; set; }
        [DataMember]
        public String Tenor_RequiredYN { get; set; }
        [DataMember]
        public String Early_Uplift_RequiredYN { get; set; }
        [DataMember]
        public String Residual_RelatedYN { get; set; }
        [DataMember]
        public String Created_By { get; set; }
        /// <summary>
        /// Created_At and Updated_At are non-nullable DateTime values, so a missing element yields
        /// DateTime.MinValue rather than null. LookupID and Entity_ID likewise fall back to 0.
        /// </summary>
        [DataMember]
        public DateTime Created_At { get; set; }
        [DataMember]
        public  String Updated_By { get; set; }
        [DataMember]
        public  DateTime Updated_At { get; set; }
        [DataMember]
        public String ActiveYN { get; set; }
        [DataMember]
        public String AC_Type_Code { get; set; }
        [DataMember]
        public String Visibility_Map { get; set; }
    }
}
