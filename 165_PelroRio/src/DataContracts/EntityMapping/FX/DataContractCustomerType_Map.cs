/*
 * Groups data contracts for customer types per entity: a row with m-prefixed fields, a pair of
 * configuration strings, a database read row, an entity lookup and a customer record that links a
 * customer id to its type. The classes only hold values. The same idea appears under different
 * names in different classes (mCustomer_Type, Customer_Type), so code that moves data between them
 * must map each field by hand.
 */
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.DataContracts.EntityMapping.FX
{
    /// <summary>
    /// mCustomer_Type and Customer_Type are separate members, and nothing here keeps them in step.
    /// </summary>
    [DataContract]
    public class CustomerType
    {
        [DataMember]
        public string mEntity_Name { get; set; }

        [DataMember]
        public string mCustomer_Type { get; set; }

        [DataMember]
        public string mDescription { get; set; }

        [DataMember]
        public string mIndividualNonIndividualCombined { get; set; }

        [DataMember]
        public string mShortCode { get; set; }

        [DataMember]
        public string mCode1 { get; set; }

        [DataMember]
        public string mCode2 { get; set; }

        [DataMember]
        public long mEntity_Id { get; set; }

        [DataMember]
        public long mCustomer_Type_Id { get; set; }

        [DataMember]
        public long mEntity_MemberMap_Id { get; set; }

        [DataMember]
        public long member_Id { get; set; }

        [DataMember]
        public string Customer_Type { get; set; }


    }

    [DataContract]
    public class CustomerType_StrUseDynamicCustomer
    {

        [DataMember]
        public string mStrUseDynamicCustomerRelationshipTypeCode { get; set; }

        [DataMember]
        public string mStrCaptureCustomerTypeShortCode { get; set; }


    }

    /// <summary>
    /// Order runs from 1 to 14 in declaration order, so the wire order matches the source order.
    /// Created_At is a string here, unlike the DateTime in the customer id format contract.
    /// </summary>
    [DataContract]
    public class CustomerType_DB_Get_Customer_Type_Data
    {
        [DataMember(Order = 1)]
        public string Entity_Name { get; set; }

        [DataMember(Order = 2)]
        public string Customer_Type { get; set; }

        [DataMember(Order = 3)]
        public string Type_Description { get; set; }

        [DataMember(Order = 4)]
        public string Misc1 { get; set; }

        [DataMember(Order = 5)]
        public string Misc2 { get; set; }

        [DataMember(Order = 6)]
        public string Misc3 { get; set; }

        [DataMember(Order = 7)]
        public string Misc4 { get; set; }

        [DataMember(Order = 8)]
        public string Misc5 { get; set; }

        [DataMember(Order = 9)]
        public string Created_At { get; set; }

        [DataMember(Order = 10)]
        public string Created_By { get; set; }

        /// <summary>
        /// The four trailing ids are long, so an unset one reads as 0, not null.
        /// </summary>
        [DataMember(Order = 11)]
        public long entity_membermap_id { get; set; }

        [DataMember(Order = 12)]
        public long Customer_Type_Id { get; set; }

        [DataMember(Order = 13)]
        public long Entity_Id { get; set; }

        [DataMember(Order = 14)]
        public long Member_Id { get; set; }


    }

    [DataContract]
    public class CustomerType_DB_Get_Entity
    {
        [DataMember]
        public string Entity_Name { get; set; }

        [DataMember]
        public long Entity_Id { get; set; }

        [DataMember]
        public string Entity_Code { get; set; }
    }

    /// <summary>
    /// Links a numeric CustomerID to a customer type. All id fields are long, so unset ones read as
    /// 0.
    /// </summary>
    [DataContract]
    public class CustomerDetails
    {
        [DataMember]
        public long CustomerID { get; set; }

        [DataMember]
        public string mCustomer_Type { get; set; }

        [DataMember]
        public long mEntity_Id { get; set; }

        [DataMember]
        public long Customer_Type_Id { get; set; }

        [DataMember]
        public long mEntity_MemberMap_Id { get; set; }
    }
}
