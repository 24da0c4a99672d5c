/*
 * Defines the serializable shapes that carry band settings and denomination/maturity lookups
 * between the band service and its callers. Band_Parameter is the input to the service's batch
 * write and delete calls, with bounds and ids all held as strings. The two nested enums pick the
 * band kind and whether a row is inserted or updated. Denomination_Maturity is what the service
 * returns for a requested data type.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Bands
{
    /// <summary>
    /// Has the same thirteen member names, wire names and order as the first thirteen members of
    /// Band_Parameter, as auto-properties, but the class carries no DataContract attribute and the
    /// service methods take Band_Parameter instead.
    /// </summary>
    public class DeltaBand_Parameter
    {
        [DataMember(Order = 1, Name = "BandCode")]
        public string BandCode { get; set; }

        [DataMember(Order = 2, Name = "BandDescription")]
        public string BandDescription { get; set; }

        [DataMember(Order = 3, Name = "LowerBound")]
        public string LowerBound { get; set; }

        [DataMember(Order = 4, Name = "UpperBound")]
        public string UpperBound { get; set; }

        [DataMember(Order = 5, Name = "ProductCcyPair")]
        public string ProductCcyPair { get; set; }

        [DataMember(Order = 6, Name = "DenominationDelta")]
        public string DenominationDelta { get; set; }

        [DataMember(Order = 7, Name = "DenominationMat")]
        public string DenominationMat { get; set; }

        [DataMember(Order = 8, Name = "ID")]
        public string ID { get; set; }

        [DataMember(Order = 9, Name = "BM_ProductCcy")]
        public string BM_ProductCcy { get; set; }

        [DataMember(Order = 10, Name = "BN_ProductCcy")]
        public string BN_ProductCcy { get; set; }

        [DataMember(Order = 11, Name = "DenominationCcy")]
        public string DenominationCcy { get; set; }

        [DataMember(Order = 12, Name = "I_Band_Entity")]
        public string I_Band_Entity { get; set; }

        [DataMember(Order = 13, Name = "ProductCode")]
        public string ProductCode { get; set; }
    }

    public class PelroRio_BandType
    {
        /// <summary>
        /// Nested inside PelroRio_BandType, so callers write PelroRio_BandType.BandType; the values
        /// count up from the first, so BandDelta is 0, BandMaturity 1 and BandNotional 2. The
        /// service switches on this value, and any number outside these three matches none of its
        /// cases.
        /// </summary>
        [DataContract(Name = "BandType")]
        public enum BandType
        {
            [EnumMember()]
            BandDelta = 0, 
            [EnumMember()]
            BandMaturity, 
            [EnumMember()]
            BandNotional, 
        }
    }

    [DataContract(Name = "Band_Parameter")]
    public class Band_Parameter
    {
        [DataMember(Order = 1, Name = "BandCode")]
        public string BandCode { get; set; }

        [DataMember(Order = 2, Name = "BandDescription")]
        public string BandDescription { get; set; }

        /// <summary>
        /// Bounds travel as text here, whereas the BandMaturity_Table and BandNotional_Table read
        /// models hold them as double.
        /// </summary>
        [DataMember(Order = 3, Name = "LowerBound")]
        public string LowerBound { get; set; }

        [DataMember(Order = 4, Name = "UpperBound")]
        public string UpperBound { get; set; }

        [DataMember(Order = 5, Name = "ProductCcyPair")]
        public string ProductCcyPair { get; set; }

        /// <summary>
        /// From here on the members are public fields rather than properties; DataMember applies to
        /// fields as it does to properties.
        /// </summary>
        [DataMember(Order = 6, Name = "DenominationDelta")]
        public string DenominationDelta;

        [DataMember(Order = 7, Name = "DenominationMat")]
        public string DenominationMat;

        /// <summary>
        /// The service picks the write mode from this field: exactly "" means insert, and any other
        /// value, null included, means update. For example, ID "" inserts a new band and ID "17"
        /// takes the update path.
        /// </summary>
        [DataMember(Order = 8, Name = "ID")]
        public string ID;

        [DataMember(Order = 9, Name = "BM_ProductCcy")]
        public string BM_ProductCcy;

        [DataMember(Order = 10, Name = "BN_ProductCcy")]
        public string BN_ProductCcy;

        [DataMember(Order = 11, Name = "DenominationCcy")]
        public string DenominationCcy;

        [DataMember(Order = 12, Name = "I_Band_Entity")]
        public string I_Band_Entity;

        [DataMember(Order = 13, Name = "ProductCode")]
        public string ProductCode;

        /// <summary>
        /// Serialized under the wire name UserID, not LoginID, so clients see UserID.
        /// </summary>
        [DataMember(Order = 14, Name = "UserID")]
        public string LoginID;

        [DataMember(Order = 15, Name = "IpAdress")]
        public string IpAdress;

    }


    public class PelroRio_Options
    {
        /// <summary>
        /// Passed by the service to the data layer to choose insert (0) or update (1).
        /// </summary>
        [DataContract(Name = "Insert_Update")]
        public enum Insert_Update
        {
            [EnumMember()]
            Insert = 0,
            [EnumMember()]
            Update = 1
        }
    }

    [DataContract(Name = "Denomination_Maturity")]
    public class Denomination_Maturity
    {
        [DataMember(Order = 1, Name = "Data_Type")]
        public string Data_Type { get; set; }

        [DataMember(Order = 2, Name = "Data_Value")]
        public string Data_Value { get; set; }

        [DataMember(Order = 3, Name = "Misc1")]
        public string Misc1 { get; set; }

        [DataMember(Order = 4, Name = "Misc2")]
        public string Misc2 { get; set; }

        [DataMember(Order = 5, Name = "Misc3")]
        public string Misc3 { get; set; }

        [DataMember(Order = 6, Name = "CD_ID")]
        public int CD_ID { get; set; }

        [DataMember(Order = 7, Name = "entity_id")]
        public int entity_id { get; set; }

        [DataMember(Order = 8, Name = "data_value_old")]
        public string data_value_old { get; set; }

        /// <summary>
        /// This int property named BM_ProductCcy is written on the wire as CommonData_ID, and
        /// unlike the string BM_ProductCcy in Band_Parameter it holds a number.
        /// </summary>
        [DataMember(Order = 9, Name = "CommonData_ID")]
        public int BM_ProductCcy { get; set; }
    }
}
