/*
 * Describes one row of a volatility surface. It holds maturity labels, five quote columns and the
 * members a through f, followed by multipliers, spreads and charges. Next come the dates copied in
 * from the cross date response, an update marker group and an override flag. All 45 members are
 * strings with explicit Order values 1 to 45, so the wire order follows those numbers.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_VolatilitySurfaceDataResponse
    {
        [DataMember(Order = 1)]
        public string SoftMaturity { get; set; }

        [DataMember(Order = 2)]
        public string Maturity { get; set; }

        /// <summary>
        /// s10DP through s10DC are five strings in Order 3 to 7, between Maturity and a.
        /// </summary>
        [DataMember(Order = 3)]
        public string s10DP { get; set; }

        [DataMember(Order = 4)]
        public string s25DP { get; set; }

        [DataMember(Order = 5)]
        public string ATM { get; set; }

        [DataMember(Order = 6)]
        public string s25DC { get; set; }

        [DataMember(Order = 7)]
        public string s10DC { get; set; }

        /// <summary>
        /// a through f occupy Order 8 to 13 in alphabetical sequence.
        /// </summary>
        [DataMember(Order = 8)]
        public string a { get; set; }

        [DataMember(Order = 9)]
        public string b { get; set; }

        [DataMember(Order = 10)]
        public string c { get; set; }

        [DataMember(Order = 11)]
        public string d { get; set; }

        [DataMember(Order = 12)]
        public string e { get; set; }

        [DataMember(Order = 13)]
        public string f { get; set; }

        [DataMember(Order = 14)]
        public string StrMulti { get; set; }

        [DataMember(Order = 15)]
        public string RRMulti { get; set; }

        /// <summary>
        /// LastVolUpdatedAt is a string, unlike the DateTime used for YCDayCount_UpdatedAt, so its
        /// format is whatever the sender writes.
        /// </summary>
        [DataMember(Order = 16)]
        public string LastVolUpdatedAt { get; set; }

        [DataMember(Order = 17)]
        public string pair { get; set; }

        /// <summary>
        /// The spread, multiplier and charge members are numeric-looking values held as text. The
        /// serializer does not check them as numbers.
        /// </summary>
        [DataMember(Order = 18)]
        public string Premium_Spread_PC_Bid { get; set; }

        [DataMember(Order = 19)]
        public string Premium_Spread_PC_Ask { get; set; }

        [DataMember(Order = 20)]
        public string Premium_Spread_To_Use { get; set; }

        [DataMember(Order = 21)]
        public string exotic_Spread_Multiplier { get; set; }

        [DataMember(Order = 22)]
        public string Stealth_Charge { get; set; }

        /// <summary>
        /// Spot_Date and the dates after it use the same names as
        /// DC_PelroRioDateCalculationCrossVOLSURFResponse, so values can be copied field for field.
        /// </summary>
        [DataMember(Order = 23)]
        public string Spot_Date { get; set; }

        [DataMember(Order = 24)]
        public string Value_Date { get; set; }

        [DataMember(Order = 25)]
        public string Fixing_Date { get; set; }

        [DataMember(Order = 26)]
        public string Maturity_Date { get; set; }

        [DataMember(Order = 27)]
        public string LHS_Pair { get; set; }

        [DataMember(Order = 28)]
        public string LHS_Spot_Date { get; set; }

        [DataMember(Order = 29)]
        public string LHS_Value_Date { get; set; }

        [DataMember(Order = 30)]
        public string LHS_Fixing_Date { get; set; }

        [DataMember(Order = 31)]
        public string LHS_Maturity_Date { get; set; }

        [DataMember(Order = 32)]
        public string RHS_Pair { get; set; }

        [DataMember(Order = 33)]
        public string RHS_Spot_Date { get; set; }

        [DataMember(Order = 34)]
        public string RHS_Value_Date { get; set; }

        [DataMember(Order = 35)]
        public string RHS_Fixing_Date { get; set; }

        [DataMember(Order = 36)]
        public string RHS_Maturity_Date { get; set; }

        /// <summary>
        /// Published_At is a string holding a point in time, and it is not parsed during
        /// deserialization.
        /// </summary>
        [DataMember(Order = 37)]
        public string Published_At { get; set; }

        /// <summary>
        /// The VDO_ members form their own group of id, tenor code, tenor days, fixing date and
        /// update time. They are separate from Fixing_Date and the LHS_ and RHS_ fixing dates
        /// above.
        /// </summary>
        [DataMember(Order = 38)]
        public string VDO_ID { get; set; }

        [DataMember(Order = 39)]
        public string VDO_Tenor_Code { get; set; }

        [DataMember(Order = 40)]
        public string VDO_Tenor_Days { get; set; }

        [DataMember(Order = 41)]
        public string VDO_Fixing_Date { get; set; }

        [DataMember(Order = 42)]
        public string VDO_Updated_AT { get; set; }

        [DataMember(Order = 43)]
        public string Premium_Addon_Spread_Call { get; set; }

        [DataMember(Order = 44)]
        public string Premium_Addon_Spread_Put { get; set; }

        /// <summary>
        /// DateOverrideFlag holds the highest Order, 45. New members given a higher Order keep
        /// every existing position unchanged.
        /// </summary>
        [DataMember(Order = 45)]
        public string DateOverrideFlag { get; set; }
        
    }
}
