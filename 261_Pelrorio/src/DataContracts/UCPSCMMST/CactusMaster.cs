/*
 * Declares transfer classes for scheme master records, products and scheme codes, each made only
 * of auto-properties. Every DataMember carries an explicit Order, numbered from 1 in declaration
 * order, so each member has a fixed position. Inserting a member in the middle means renumbering
 * the ones after it to keep the sequence unbroken. Scheme_Master and Scheme_Codes describe
 * overlapping scheme data with different types for some shared names.
 */
using System.Runtime.Serialization;

namespace Pelrorio.DataContracts.UCPSCMMST
{
    /// <summary>
    /// The full scheme record. All 23 members are strings, including the audit timestamps, the YN
    /// flags and the product identifier.
    /// </summary>
    public class Scheme_Master
    {
        [DataMember(Order = 1)]
        public string Scheme_Code { get; set; }
        [DataMember(Order = 2)]
        public string Scheme_Name { get; set; }
        [DataMember(Order = 3)]
        public string Scheme_Alias { get; set; }
        [DataMember(Order = 4)]
        public string Scheme_Entity_Id { get; set; }
        [DataMember(Order = 5)]
        public string Strategy_Code { get; set; }
        [DataMember(Order = 6)]
        public string Active_YN { get; set; }
        [DataMember(Order = 7)]
        public string Entity_YN { get; set; }
        [DataMember(Order = 8)]
        public string Security_No_Type { get; set; }
        [DataMember(Order = 9)]
        public string Visibility_Map { get; set; }
        [DataMember(Order = 10)]
        public string FLOW_YN { get; set; }
        /// <summary>
        /// The timestamps are plain strings, so their format is whatever the producer wrote, and no
        /// date parsing happens here.
        /// </summary>
        [DataMember(Order = 11)]
        public string Created_At { get; set; }
        [DataMember(Order = 12)]
        public string Created_By { get; set; }
        [DataMember(Order = 13)]
        public string Updated_At { get; set; }
        [DataMember(Order = 14)]
        public string Updated_By { get; set; }
        [DataMember(Order = 15)]
        public string Offering { get; set; }
        [DataMember(Order = 16)]
        public string Product { get; set; }
        /// <summary>
        /// Sits beside Product. Both are strings, so no numeric check is applied to the identifier.
        /// </summary>
        [DataMember(Order = 17)]
        public string productID { get; set; }
        /// <summary>
        /// Uses a str prefix and is a string here, while Scheme_Codes has WM_ActiveYN as a char.
        /// </summary>
        [DataMember(Order = 18)]
        public string strWM_ActiveYN { get; set; }
        [DataMember(Order = 19)]
        public string strWM_YN { get; set; }
        [DataMember(Order = 20)]
        public string Strategy_Prefix { get; set; }
        [DataMember(Order = 21)]
        public string Misc2 { get; set; }
        [DataMember(Order = 22)]
        public string Misc5 { get; set; }
        [DataMember(Order = 23)]
        public string strAllowSavingOfAdditionalColumns { get; set; }    

    }

    /// <summary>
    /// A product lookup entry. Product_Id is nullable, so an unset identifier stays null rather
    /// than 0.
    /// </summary>
    public class Product_Class
    {
        [DataMember(Order = 1)]
        public string Product_Code { get; set; }
        [DataMember(Order = 2)]
        public string Product_Name { get; set; }
        [DataMember(Order = 3)]
        public long? Product_Id { get; set; }
    }
     /// <summary>
     /// A lighter scheme view. Scheme_Code here is long? while it is a string in Scheme_Master, so
     /// moving values between the two needs an explicit conversion.
     /// </summary>
     public class Scheme_Codes
    {
        [DataMember(Order = 1)]
        public long? Scheme_Code { get; set; }
        [DataMember(Order = 2)]
        public string Scheme_Alias { get; set; }
        [DataMember(Order = 3)]
        public string Scheme_Name { get; set; }
        [DataMember(Order = 4)]
        public string Strategy_Prefix { get; set; }
        [DataMember(Order = 5)]
        public string Active_YN { get; set; }
        [DataMember(Order = 6)]
        public string Security_No_Type { get; set; }
        [DataMember(Order = 7)]
        public string Visibility_Map { get; set; }
        [DataMember(Order = 8)]
        public string Flow_YN { get; set; }
        [DataMember(Order = 9)]
        public string Offering { get; set; }
        [DataMember(Order = 10)]
        public string Misc2 { get; set; }
        /// <summary>
        /// Single chars. An unset value defaults to '\0'.
        /// </summary>
        [DataMember(Order = 11)]
        public char WM_ActiveYN { get; set; }
        [DataMember(Order = 12)]
        public char WM_YN { get; set; }
        [DataMember(Order = 13)]
        public string Misc5 { get; set; }
    }
}
