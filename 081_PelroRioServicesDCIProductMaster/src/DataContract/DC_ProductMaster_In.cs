/*
 * Carries one product's values through data contract serialization into
 * DB_InsertUpdate_Product_Class, which reads only the first array element. That method uses
 * ProductId to choose between insert and update, and uses EntityID for its feature-flag checks.
 */
namespace PelroRio.Services.DCIProductMaster.V47.DataContract
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DC_ProductMaster_In
    {
        /// <summary>
        /// On an insert into a table whose Product_Id is not an identity column, the save code
        /// overwrites this property with the generated id.
        /// </summary>
        [DataMember]
        public int ProductId { get; set; }

        [DataMember]
        public string ProductCode { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string InternalProductClass { get; set; }

        [DataMember]
        public string CustomerExcludeInclude { get; set; }

        [DataMember]
        public string ProductDocumentType { get; set; }

        [DataMember]
        public string Market { get; set; }

        [DataMember]
        public string SubProductCode { get; set; }

        [DataMember]
        public string ProductRating { get; set; }

        [DataMember]
        public string SellProductRating { get; set; }

        [DataMember]
        public string VisibilityMapping { get; set; }

        [DataMember]
        public string OptionBasedOn { get; set; }

        [DataMember]
        public string MappedUserGroups { get; set; }

        [DataMember]
        public string SettlementType { get; set; }

        [DataMember]
        public string MultiSettlementMode { get; set; }

        [DataMember]
        public string ProductConventionType { get; set; }

        [DataMember]
        public string UserID { get; set; }

        [DataMember]
        public string GlobalServerDate { get; set; }

        /// <summary>
        /// A long passed straight to GetBoolConfigValue, whereas the read method takes the entity
        /// id as a string and converts it.
        /// </summary>
        [DataMember]
        public long EntityID { get; set; }
    }
}
