/*
 * Data contract for one row of string identifiers, flags and remarks plus four non-nullable
 * DateTime members, which read DateTime.MinValue when they are absent. Nothing here checks that
 * RS_Accrual_StartDate comes before RS_Accrual_EndDate or that RS_Schedule_PreDate falls before
 * RS_Schedule_Date.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
  public  class PelroRio_Get_Schedule_Details
    {
        [DataMember]
        public string RM_Action_Class { get; set; }
        [DataMember]
        public DateTime RS_Schedule_Date { get; set; }
        [DataMember]
        public DateTime RS_Schedule_PreDate { get; set; }
        [DataMember]
       public string coupon_Type { get; set; }
        [DataMember]
        public DateTime RS_Accrual_StartDate { get; set; }
        [DataMember]
        public DateTime RS_Accrual_EndDate { get; set; }
        [DataMember]
        public string RS_Id { get; set; }
        [DataMember]
        public string RS_Active_YN { get; set; }
        [DataMember]
        public string RS_Remarks { get; set; }
        /// <summary>
        /// RS_Misc1 to RS_Misc3 are untyped text slots, and this class gives them no fixed meaning.
        /// </summary>
        [DataMember]
        public string RS_Misc1 { get; set; }
        [DataMember]
        public string RS_Misc2 { get; set; }
        [DataMember]
        public string RS_Misc3 { get; set; }
    }
}
