/*
 * Carries one set of lower and upper bounds for screener fields. Instances come back as elements
 * of the Get_Max_Values[] result of the operation of the same name on IRMW_Bonds.
 * DataContractSerializer sends each property under its own name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContractAttribute]
    public class Get_Max_Values
    {
        [DataMember]
        public double Min_Customer_Yield { set; get; }
        [DataMember]
        public double Max_Customer_Yield { set; get; }
        [DataMember]
        public double Min_Strike_Percentage { set; get; }
        [DataMember]
        public double Max_Strike_Percentage { set; get; }
        [DataMember]
        public double Min_Customer_Price { set; get; }
        [DataMember]
        public double Max_Customer_Price { set; get; }
        [DataMember]
        public double Min_Target_Coupon { set; get; }
        [DataMember]
        public double Max_Target_Coupon { set; get; }
        [DataMember]
        public double Min_Risk_Score { set; get; }
        [DataMember]
        public double Max_Risk_Score { set; get; }

        /// <summary>
        /// Property names, with their casing as written, are the element names on the wire, so
        /// renaming any of them changes what clients receive. Every bound is a non-nullable double,
        /// so an unset bound is sent as 0 rather than left out.
        /// </summary>
        [DataMember]
        public double Max_Bid_Yield { set; get; }
        [DataMember]
        public double Max_Ask_Yield { set; get; }
        [DataMember]
        public double Max_Bid_Price { set; get; }
        [DataMember]
        public double Max_Ask_Price { set; get; }
        [DataMember]
        public double Max_LTV { set; get; }
        [DataMember]
        public double Max_LTV2 { set; get; }
        [DataMember]
        public double Min_bid_Yield { set; get; }
        [DataMember]
        public double Min_Ask_Yield { set; get; }
        [DataMember]
        public double Min_bid_Price { set; get; }
        [DataMember]
        public double Min_Ask_Price { set; get; }
        [DataMember]
        public double Min_LTV { set; get; }
        [DataMember]
        public double Min_LTV2 { set; get; }
    }
}
