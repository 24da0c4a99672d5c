/*
 * Data contract with two strings and two non-nullable DateTime members, which hold
 * DateTime.MinValue when they are absent from a message.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
   [DataContract]
   public class PelroRio_Bonds_Get_Note_Master_Data
    {
        [DataMember]
       public string Verify_YN_Flag { get; set; }
        [DataMember]
        public DateTime NM_Next_Coupon_Date { get; set; }
        [DataMember]
        public DateTime NM_Last_Coupon_Date { get; set; }
        [DataMember]
        public string Sr_No { get; set; }
    }
}
