/*
 * Carries one product list entry between the service's callers and DB_ProductList; every property
 * is a string marked with DataMember so the data contract serializer includes it.
 */
namespace PelroRio.Services.ProductList
{
    public class DC_ProductList
    {
        /// <summary>
        /// Empty or null tells DB_InsertUpdateProduct to insert, and any other value makes it
        /// update that row; DB_DeleteProduct sends this value alone to pick the row.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PSL_ID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PSL_ISIN { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PSL_Code { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PSL_Product_Name { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PSL_Asset_Class { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PSL_Note_Master_ID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PSL_Sector { get; set; }

        /// <summary>
        /// Not passed to the stored procedure on insert or update, and neither is PSL_Updated_At.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PSL_Created_At { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PSL_Created_By { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PSL_Active_YN { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PSL_Updated_At { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PSL_Updated_By { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PSL_Currency { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PSL_Underlying_Risk_Rating { get; set; }
    }
}
