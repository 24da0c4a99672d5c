/*
 * Request contract for saving a volatility favourite: pair, fixing, coordinate, volatility, update
 * and R1/R2 values, all as plain strings. The attributes are bare DataMember, so each wire name
 * equals the property name and no member is required. With no Order set, the serializer writes the
 * members alphabetically rather than in declaration order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.VolSurf.Volatility
{
    [DataContract]
    public class SaveVolatilityFavouritesRequest
    {
        [DataMember] public string CallPut { get; set; }
        [DataMember] public string CcyPair { get; set; }

        [DataMember] public string FixingCode { get; set; }

        [DataMember] public string FixingDays { get; set; }

        /// <summary>
        /// FixingDate is a string like FixingDays, so no date or number format is checked when the
        /// request is read.
        /// </summary>
        [DataMember] public string FixingDate { get; set;}

        [DataMember] public string Spot { get; set; }

        /// <summary>
        /// The underscores in the Ycoord_ names are part of the wire names, because no Name
        /// overrides them.
        /// </summary>
        [DataMember] public string Ycoord_Type { get; set; }
        
        [DataMember] public string Ycoord_Strike { get; set; }
        
        [DataMember] public string Ycoord_Delta { get; set; }

        [DataMember] public  string Atm_Volatility { get; set; }

        [DataMember] public  string Volatility { get; set; }

        [DataMember] public  string Bid_Volatility { get; set; }	

        [DataMember] public  string Ask_Volatility { get; set; }

        [DataMember] public string LastUpdatedAt { get; set; } 

        [DataMember] public string LastUpdatedBy { get; set; } 

        [DataMember] public string R1 { get; set; }

        [DataMember] public string R2 { get; set; }

        [DataMember] public string LastVolUpdatedAt { get; set; }

        [DataMember] public string Vega { get; set; }

        [DataMember] public string Gamma { get; set; }

        [DataMember] public string Average { get; set; }
    }
}
