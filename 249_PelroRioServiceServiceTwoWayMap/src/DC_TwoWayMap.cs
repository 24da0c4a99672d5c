/*
 * Defines the WCF data contracts the service returns: one full Two_Way_Map row, and three
 * single-purpose lists for the product, price provider and buyer entity choices. The explicit
 * Order values fix the sequence of members in the serialized form.
 */
using System.Runtime.Serialization;
using System;

namespace PelroRio.Service.Service_TwoWayMap
{
    /// <summary>
    /// Product_Name matches the alias that DB_TwoWayMap.FillValuesInGrid gives to the template name
    /// from the template join.
    /// </summary>
    [DataContract]
    public class DC_TwoWayMap
    {
        [DataMember(Order = 1)]
        public long ID { get; set; }

        [DataMember(Order = 2)]
        public string Price_Provider { get; set; }

        [DataMember(Order = 3)]
        public string Buyer_Entity { get; set; }

        [DataMember(Order = 4)]
        public string Product { get; set; }

        [DataMember(Order = 5)]
        public string Issuer_Willing_YN { get; set; }

        [DataMember(Order = 6)]
        public string Buyer_Willing_YN { get; set; }

        [DataMember(Order = 7)]
        public long Buyer_Entity_ID { get; set; }

        [DataMember(Order = 8)]
        public long Issuer_Entity_ID { get; set; }

        [DataMember(Order = 9)]
        public string Start_Time { get; set; }

        [DataMember(Order = 10)]
        public string End_Time { get; set; }

        [DataMember(Order = 11)]
        public string Window_YN { get; set; }

        [DataMember(Order = 12)]
        public string Send_Rfq_To_CP { get; set; }

        [DataMember(Order = 13)]
        public string Mode_Of_Communication { get; set; }

        [DataMember(Order = 14)]
        public string Priority { get; set; }

        /// <summary>
        /// Updated_At is a DateTime here, while Update_Data takes the update time as a string.
        /// </summary>
        [DataMember(Order = 15)]
        public DateTime Updated_At { get; set; }

        [DataMember(Order = 16)]
        public string Updated_By { get; set; }

        [DataMember(Order = 17)]
        public string Product_Name { get; set; }
    }

    /// <summary>
    /// Product holds the template name and Product_Code the template code, matching the aliases in
    /// the product list queries.
    /// </summary>
    [DataContract]
    public class DropDownProductNames
    {
        [DataMember(Order = 1)]
        public string Product_Code { get; set; }

        [DataMember(Order = 2)]
        public string Product { get; set; }
    }

    [DataContract]
    public class DropDownPriceProvider
    {
        [DataMember(Order = 1)]
        public string Price_Provider { get; set; }
    }

    [DataContract]
    public class DropDownBuyerEntity
    {
        [DataMember(Order = 1)]
        public string Buyer_Entity { get; set; }
    }

}
