/*
 * Holds one dynamic hedging row: a set of plain fields and a matching set of Right_-prefixed
 * fields, each covering ids, status, customer, misc and direction, plus nominal, price, share
 * count, fill status and a check status. Every member is a string with no Order, so the serializer
 * writes them alphabetically, starting BS_Direction, CheckStatus, Customer_Id, and not in
 * declaration order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.UCP_DynamicHedging
{
    /// <summary>
    /// Because the names set the element order, renaming a member can move its position on the wire
    /// as well as change its element name.
    /// </summary>
    [DataContract]
    public class DynamicHedgingData
    {
        [DataMember]
        public string Right_RO_Id { get; set; }

        [DataMember]
        public string Right_Parent_RO_Id { get; set; }

        [DataMember]
        public string Right_Customer_Name { get; set; }

        [DataMember]
        public string Customer_Id { get; set; }

        [DataMember]
        public string RO_Id { get; set; }

        [DataMember]
        public string STATUS { get; set; }

        [DataMember]
        public string Exotic_Misc1 { get; set; }

        [DataMember]
        public string Sr_No { get; set; }

        [DataMember]
        public string Trade_Date { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string BS_Direction { get; set; }

        [DataMember]
        public string Nominal_Amount { get; set; }

        [DataMember]
        public string Customer_Price_NR { get; set; }

        [DataMember]
        public string No_Of_Shares { get; set; }

        [DataMember]
        public string Filled_Status { get; set; }

        [DataMember]
        public string Right_STATUS { get; set; }

        [DataMember]
        public string Right_Customer_Id { get; set; }

        [DataMember]
        public string Right_Exotic_Misc1 { get; set; }

        [DataMember]
        public string Left_Hard_Margin { get; set; }

        [DataMember]
        public string Right_BS_Direction { get; set; }

        [DataMember]
        public string Right_Deal_Customer_Type { get; set; }

        [DataMember]
        public string CheckStatus { get; set; }
    }
}
