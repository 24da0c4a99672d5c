/*
 * Data contract whose ten members are all strings, dates and prices included, so values travel as
 * text with no parsing or checking here. An empty or malformed date is carried as it is, and the
 * code that fills and reads the contract must agree on the format.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
   [DataContract]
   public class PelroRio_Get_Coupon_dates
    {
        [DataMember]
        public string Next_Coupon_Date { get; set; }
        [DataMember]
        public string Last_Coupon_Date { get; set; }
        [DataMember]
        public string Last_Call_Date { get; set; }
        [DataMember]
        public string Next_Call_Date { get; set; }
        [DataMember]
        public string Next_Par_Date { get; set; }
        [DataMember]
        public string Last_Call_Price { get; set; }
        [DataMember]
        public string Next_Call_Price { get; set; }
        [DataMember]
        public string ExDiv_Date { get; set; }
        [DataMember]
        public string record_date { get; set; }
        [DataMember]
        public string O_Status { get; set; }
    }
}
