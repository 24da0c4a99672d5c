using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UCPProductMaster
{
    /// <summary>
    /// Class Entity_Product_Map
    /// </summary>

    [DataContract]
    public class Entity_Product_Map
    {
        /// <summary>
        /// Gets or sets the epm_ identifier.
        /// </summary>
        /// <value>The epm_ identifier.</value>
        [DataMember]
        public int EPM_ID { get; set; }

        /// <summary>
        /// Gets or sets the epm_ entity identifier.
        /// </summary>
        /// <value>The epm_ entity identifier.</value>
        [DataMember]
        public int EPM_EntityId { get; set; }

        /// <summary>
        /// Gets or sets the epm_ product identifier.
        /// </summary>
        /// <value>The epm_ product identifier.</value>
        [DataMember]
        public int EPM_ProductId { get; set; }

        /// <summary>
        /// Gets or sets the epm_ auto subscribe yn.
        /// </summary>
        /// <value>The epm_ auto subscribe yn.</value>
        [DataMember]
        public string EPM_AutoSubscribeYN { get; set; }

        /// <summary>
        /// Gets or sets the epm_ active yn.
        /// </summary>
        /// <value>The epm_ active yn.</value>
        [DataMember]
        public string EPM_ActiveYN { get; set; }

        /// <summary>
        /// Gets or sets the epm_ misc1.
        /// </summary>
        /// <value>The epm_ misc1.</value>
        [DataMember]
        public string EPM_Misc1 { get; set; }

        /// <summary>
        /// Gets or sets the epm_ misc2.
        /// </summary>
        /// <value>The epm_ misc2.</value>
        [DataMember]
        public string EPM_Misc2 { get; set; }

        /// <summary>
        /// Gets or sets the epm_ misc3.
        /// </summary>
        /// <value>The epm_ misc3.</value>
        [DataMember]
        public string EPM_Misc3 { get; set; }

        /// <summary>
        /// Gets or sets the epm_ misc4.
        /// </summary>
        /// <value>The epm_ misc4.</value>
        [DataMember]
        public string EPM_Misc4 { get; set; }

        /// <summary>
        /// Gets or sets the epm_ misc5.
        /// </summary>
        /// <value>The epm_ misc5.</value>
        [DataMember]
        public string EPM_Misc5 { get; set; }

    }

    /// <summary>
    /// Class ProductMasters
    /// </summary>

    [DataContract]
    public class ProductMasters
    {
        /// <summary>
        /// Gets or sets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        [DataMember]
        public long ProductId { get; set; }

        /// <summary>
        /// Gets or sets the product code.
        /// </summary>
        /// <value>The product code.</value>
        [DataMember]
        public string ProductCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the product.
        /// </summary>
        /// <value>The name of the product.</value>
        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the type of the internal product class.
        /// </summary>
        /// <value>The type of the internal product class.</value>
        [DataMember]
        public string InternalProductClass { get; set; }

        /// <summary>
        /// Gets or sets the customer exclude include.
        /// </summary>
        /// <value>The customer exclude include.</value>
        [DataMember]
        public string CustomerExcludeInclude { get; set; }

        /// <summary>
        /// Gets or sets the type of the product document.
        /// </summary>
        /// <value>The type of the product document.</value>
        [DataMember]
        public string ProductDocumentType { get; set; }

        /// <summary>
        /// Gets or sets the tradable product.
        /// </summary>
        /// <value>The tradable product.</value>
        [DataMember]
        public string TradableProduct { get; set; }

        /// <summary>
        /// Gets or sets the type of the external product class.
        /// </summary>
        /// <value>The type of the external product class.</value>
        [DataMember]
        public string ExternalProductClass { get; set; }

        /// <summary>
        /// Gets or sets the visibility bit map.
        /// </summary>
        /// <value>The visibility bit map.</value>
        [DataMember]
        public string VisibilityBitMap { get; set; }

        /// <summary>
        /// Gets or sets the mapped user groups.
        /// </summary>
        /// <value>The mapped user groups.</value>
        [DataMember]
        public string MappedUserGroups { get; set; }

        /// <summary>
        /// Gets or sets the product_ rating.
        /// </summary>
        /// <value>The product_ rating.</value>
        [DataMember]
        public string Product_Rating { get; set; }

        /// <summary>
        /// Gets or sets the sell_ product_ rating.
        /// </summary>
        /// <value>The sell_ product_ rating.</value>
        [DataMember]
        public string Sell_Product_Rating { get; set; }

        /// <summary>
        /// Gets or sets the product group.
        /// </summary>
        /// <value>The product group.</value>
        [DataMember]
        public string ProductGroup { get; set; }


    }

    /// <summary>
    /// Class ActiveProducts
    /// </summary>

    [DataContract]
    public class ActiveProducts
    {
        /// <summary>
        /// Gets or sets the product_ identifier.
        /// </summary>
        /// <value>The product_ identifier.</value>
        [DataMember]
        public int Product_Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the product_.
        /// </summary>
        /// <value>The name of the product_.</value>
        [DataMember]
        public string Product_Name { get; set; }

    }

    /// <summary>
    /// Class EntityDetails
    /// </summary>

    [DataContract]
    public class EntityDetails
    {
        /// <summary>
        /// Gets or sets the member_ identifier.
        /// </summary>
        /// <value>The member_ identifier.</value>
        [DataMember]
        public string Member_ID { get; set; }

        /// <summary>
        /// Gets or sets the entity_ identifier.
        /// </summary>
        /// <value>The entity_ identifier.</value>
        [DataMember]
        public int Entity_ID { get; set; }

        /// <summary>
        /// Gets or sets the name of the entity_.
        /// </summary>
        /// <value>The name of the entity_.</value>
        [DataMember]
        public string Entity_Name { get; set; }

        /// <summary>
        /// Gets or sets the code of the entity_.
        /// </summary>
        /// <value>The code of the entity_.</value>
        [DataMember]
        public string Entity_Code { get; set; }

        /// <summary>
        /// Gets or sets the name of the rateset_.
        /// </summary>
        /// <value>The name of the rateset_.</value>
        [DataMember]
        public string Rateset_Name { get; set; }
    }

    /// <summary>
    /// Class EntityProductSelect
    /// </summary>
    [DataContract]
    public class EntityProductSelect
    {
        /// <summary>
        /// Gets or sets the name of the entity_.
        /// </summary>
        /// <value>The name of the entity_.</value>
        [DataMember]
        public string Entity_Name { get; set; }

        /// <summary>
        /// This record repeats the product name from the product side next to the entity name,
        /// using the Entity_Name / Product_Name naming rather than the EPM_ prefix. Keep the wire
        /// name as it is, because clients bind to it by name.
        /// </summary>
        [DataMember]
        public string Product_Name { get; set; }

        /// <summary>
        /// This is named Auto_Subscribe_YN, while Entity_Product_Map uses EPM_AutoSubscribeYN for
        /// its flag, so the two contracts have different element names. A mapping between them has
        /// to pair the two names explicitly. It is a free string with no enforced set of values,
        /// and it is null when absent.
        /// </summary>
        [DataMember]
        public string Auto_Subscribe_YN { get; set; }

        /// <summary>
        /// Like Auto_Subscribe_YN, this does not share a wire name with EPM_ActiveYN on
        /// Entity_Product_Map. It is an unchecked string, and it is null when the element is
        /// absent.
        /// </summary>
        [DataMember]
        public string Active_YN { get; set; }

        /// <summary>
        /// This is an int, not a nullable, so a missing element deserializes as 0. As a result, 0
        /// cannot be told apart from "not sent". It has the same name and type as EPM_ProductId on
        /// Entity_Product_Map, so the two match by name.
        /// </summary>
        [DataMember]
        public int EPM_ProductId { get; set; }

        /// <summary>
        /// Also a non-nullable int: it defaults to 0 when absent, so 0 does not prove a mapping row
        /// exists. It has the same name and type as EPM_ID on Entity_Product_Map.
        /// </summary>
        [DataMember]
        public int EPM_ID { get; set; }
    }

    /// <summary>
    /// Class DataValue
    /// </summary>
    [DataContract]
    public class DataValue
    {
        /// <summary>
        /// Gets or sets the value of the data.
        /// </summary>
        /// <value>The value of the data.</value>
        [DataMember]
        public string Data_Value { get; set; }
    }

    /// <summary>
    /// Class TotalCount
    /// </summary>
    [DataContract]
    public class TotalCount
    {
        /// <summary>
        /// Gets or sets the total.
        /// </summary>
        /// <value>The total.</value>
        [DataMember]
        public int Total { get; set; }
    }


}
