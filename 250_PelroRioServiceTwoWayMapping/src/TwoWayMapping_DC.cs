/*
 * Defines the data contracts the service exchanges: a full mapping row, three drop-down item
 * shapes and an import row. The first four classes fix member order with Order values.
 * ImportTwoWayMapData sets none, so DataContractSerializer writes its members in alphabetical
 * order.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.TwoWayMapping
{
    /// <summary>
    /// Orders 1 to 17 set the element order on the wire, which the serializer also expects when
    /// reading. Renumbering them changes the contract for existing clients.
    /// </summary>
    [DataContract]
    public class TwoWayMapping_DC
    {
        [DataMember(Order = 1)]
        public long ID { get; set; }
        [DataMember(Order = 2)]
        public string Price_Provider { get; set; }
        [DataMember(Order = 3)]
        public string Entity_Name { get; set; }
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
        /// Updated_At is not nullable, so a value that is never set serializes as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 15)]
        public DateTime Updated_At { get; set; }
        [DataMember(Order = 16)]
        public string Updated_By { get; set; }
        [DataMember(Order = 17)]
        public string Product_ID { get; set; }
    }

    [DataContract]
    public class DropDownProductNames
    {
        [DataMember(Order = 1)]
        public string Product_ID { get; set; }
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
        /// <summary>
        /// Entity_ID is a string here, while the mapping contract carries entity ids as long.
        /// </summary>
        [DataMember(Order = 1)]
        public string Entity_ID { get; set; }

        [DataMember(Order = 2)]
        public string Entity_Name { get; set; }
    }
    /// <summary>
    /// Ids are int here, so an id above 2,147,483,647 that fits TwoWayMapping_DC's long does not
    /// fit. Product_Id also differs in case from Product_ID elsewhere, and data member names are
    /// case-sensitive.
    /// </summary>
    [DataContract]
    public class ImportTwoWayMapData
    {
        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string Buyer_Entity { get; set; }

        [DataMember]
        public string Price_Provider { get; set; }

        [DataMember]
        public string Buyer_Willing_YN { get; set; }

        [DataMember]
        public string Issuer_Willing_YN { get; set; }

        [DataMember]
        public string Start_Time { get; set; }

        [DataMember]
        public string End_Time { get; set; }

        [DataMember]
        public string Window_YN { get; set; }

        [DataMember]
        public string Send_Rfq_To_CP { get; set; }

        [DataMember]
        public string Mode_Of_Communication { get; set; }

        [DataMember]
        public string Priority { get; set; }

        [DataMember]
        public int Buyer_Entity_ID { get; set; }

        [DataMember]
        public int Issuer_Entity_ID { get; set; }

        [DataMember]
        public int Product_Id { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public DateTime Updated_At { get; set; }
    }
}
