/*
 * Declares the read models that the band service fills from data-layer tables: one row type for
 * maturity bands, one for notional bands, and an id/code pair returned as asset codes. Unlike the
 * string-based Band_Parameter input, these hold ids as long and bounds as double.
 */
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Bands
{
    /// <summary>
    /// Differs from BandNotional_Table only in its seventh and eighth members, DenominationMat and
    /// BM_Entity_Id, where the notional table has DenominationCcy and BN_Entity_Id.
    /// </summary>
    [DataContract(Name = "BandMaturity_Table")]
    public class BandMaturity_Table
    {
        [DataMember(Order = 1, Name = "id")]
        public long id { get; set; }

        [DataMember(Order = 2, Name = "BandCode")]
        public string BandCode { get; set; }

        [DataMember(Order = 3, Name = "BandDescription")]
        public string BandDescription { get; set; }

        /// <summary>
        /// The bounds are plain numbers, and nothing in this type ties LowerBound to UpperBound.
        /// </summary>
        [DataMember(Order = 4, Name = "LowerBound")]
        public double LowerBound { get; set; }

        [DataMember(Order = 5, Name = "UpperBound")]
        public double UpperBound { get; set; }

        [DataMember(Order = 6, Name = "ProductCcy")]
        public string ProductCcy { get; set; }

        [DataMember(Order = 7, Name = "DenominationMat")]
        public string DenominationMat { get; set; }

        [DataMember(Order = 8, Name = "BM_Entity_Id")]
        public long BM_Entity_Id { get; set; }

        [DataMember(Order = 9, Name = "Product_Code")]
        public string Product_Code { get; set; }
    }

    [DataContract(Name = "BandNotional_Table")]
    public class BandNotional_Table
    {
        [DataMember(Order = 1, Name = "id")]
        public long id { get; set; }

        [DataMember(Order = 2, Name = "BandCode")]
        public string BandCode { get; set; }

        [DataMember(Order = 3, Name = "BandDescription")]
        public string BandDescription { get; set; }

        [DataMember(Order = 4, Name = "LowerBound")]
        public double LowerBound { get; set; }

        [DataMember(Order = 5, Name = "UpperBound")]
        public double UpperBound { get; set; }

        [DataMember(Order = 6, Name = "ProductCcy")]
        public string ProductCcy { get; set; }

        [DataMember(Order = 7, Name = "DenominationCcy")]
        public string DenominationCcy { get; set; }

        [DataMember(Order = 8, Name = "BN_Entity_Id")]
        public long BN_Entity_Id { get; set; }

        [DataMember(Order = 9, Name = "Product_Code")]
        public string Product_Code { get; set; }
    }

    /// <summary>
    /// The CLR name is Asset_code but the contract name is Currency_code, so serialized data and
    /// generated clients see Currency_code.
    /// </summary>
    [DataContract(Name = "Currency_code")]
    public class Asset_code
    {
        [DataMember(Order = 1, Name = "ID")]
        public long ID { get; set; }

        [DataMember(Order = 2, Name = "Code")]
        public string Code { get; set; }
    }

}
