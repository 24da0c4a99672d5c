/*
 * Data contract for one row of string identifiers and settings plus a start and an end DateTime.
 * Nothing here checks that RM_Start_Date comes before RM_End_Date, and absent dates arrive as
 * DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.Bonds.DataContract
{
   [DataContract]
   public class PelroRio_Get_Rule_Master
    {
        [DataMember]
        public string rm_id { get; set; }
        [DataMember]
        public string EventName { get; set; }
        [DataMember]
        public string RM_Description { get; set; }
        [DataMember]
        public string RM_Frequency { get; set; }
        [DataMember]
        public string RM_Pre_Days { get; set; }
        [DataMember]
        public DateTime RM_Start_Date { get; set; }
        [DataMember]
        public DateTime RM_End_Date { get; set; }
        [DataMember]
        public string RM_Active_YN { get; set; }
    }
}
