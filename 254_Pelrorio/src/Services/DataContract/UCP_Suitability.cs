/*
 * Declares three WCF data contracts for suitability lookups: a customer's deal type and name, one
 * suitability detail row, and a customer detail row keyed by a 64-bit id. Every member carries an
 * explicit Order, so DataContractSerializer writes members in that numeric sequence rather than
 * alphabetically, and renumbering changes the element order on the wire.
 */
using System;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
    [DataContract]
    public class DC_UCP_Suitability_GetCustomerType
    {
        [DataMember(Order = 1)]
        public string Deal_Customer_Type { get; set; }
        [DataMember(Order = 2)]
        public string Customer_Name { get; set; }
    }

    /// <summary>
    /// Every member here is a string, including Eligible_YN and Failed_Reason, so flag and reason
    /// values pass through as text with no validation in this type.
    /// </summary>
    [DataContract]
    public class DC_UCP_Suitability_GetSuitabilityDetails
    { 
        [DataMember(Order = 1)]
        public string CustomerName { get; set; }
        [DataMember(Order = 2)]
        public string Description { get; set; }
        [DataMember(Order = 3)]
        public string CIFA { get; set; }
        [DataMember(Order = 4)]
        public string CIFB { get; set; }
        [DataMember(Order = 5)]
        public string CIFC { get; set; }
        [DataMember(Order = 6)]
        public string CIFD { get; set; } 
        [DataMember(Order = 7)]
        public string CIFE { get; set; } 
        [DataMember(Order = 8)]
        public string Eligible_YN { get; set; } 
        [DataMember(Order = 9)]
        public string Failed_Reason { get; set; } 
        [DataMember(Order = 10)]
        public string ColumnName { get; set; }
    }

    /// <summary>
    /// Customer_Id is Int64, the only non-string member in these three contracts, so it serializes
    /// as a number and cannot be null.
    /// </summary>
    [DataContract]
    public class DC_UCP_Suitability_GetCustomerDetails
    {
        [DataMember(Order = 1)]
        public Int64 Customer_Id { get; set; }
        [DataMember(Order = 2)]
        public string Customer_Name { get; set; }
        [DataMember(Order = 3)]
        public string note_deal_id { get; set; }
        [DataMember(Order = 4)]
        public string Active_YNFlag { get; set; }
    }
}
