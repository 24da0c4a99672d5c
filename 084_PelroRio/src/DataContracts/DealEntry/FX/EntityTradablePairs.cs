/*
 * Data contract describing one tradable pair: its name and two assets, strings whose names end in
 * YN, decimal-place and point-shift settings, activation flag, lot size and unit, market, asset
 * and quote types, per-asset decimal, rate and year-basis figures, Pair_Id and a spot factor
 * string.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class EntityTradablePairs
    {
        [System.Runtime.Serialization.DataMember]
        public string Pair { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Pair_Asset1 { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Pair_Asset2 { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Pair_GoodOrderYN { get; set; }

        /// <summary>
        /// DecimalRate and PointShift are decimal, while the per-asset decimal figures below are
        /// double, so similar settings come in two numeric types and comparing them needs a
        /// conversion.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal DecimalRate { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal PointShift { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Pair_Cross_YN { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Pair_Market_Type { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Pair_Asset_Type { get; set; }

        /// <summary>
        /// Pair_Activation_Flag is a long, not a bool, so it can hold values other than 0 and 1;
        /// when absent, it reads as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long Pair_Activation_Flag { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Pair_LotSize { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Pair_Unit { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Pair_Quote_Type { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Asset1_DecimalAmount { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Asset1_DecimalRate { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Asset1 { get; set; }

        /// <summary>
        /// Year and leap-year bases are kept separately for each asset, and each reads 0 when
        /// absent; double division by 0 does not throw, so a caller dividing by one would get
        /// infinity.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public double Asset1_Year_Basis { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Asset1_LeapYear_Basis { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Asset2_DecimalAmount { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Asset2_DecimalRate { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Asset2 { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Asset2_Year_Basis { get; set; }

        [System.Runtime.Serialization.DataMember]
        public double Asset2_LeapYear_Basis { get; set; }

        [System.Runtime.Serialization.DataMember]
        public long Pair_Id { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string FX_Spot_Factor { get; set; }

    }
}
