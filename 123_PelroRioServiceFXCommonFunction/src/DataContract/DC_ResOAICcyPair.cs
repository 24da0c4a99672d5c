/*
 * Returns pair-level settings as strings: NDFFlag, a data value, strike method, a shift
 * percentage, validity time, minimum and maximum strike, a risk rating and the Code.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
    public class DC_ResOAICcyPair
    {
        [DataMember(Order = 1)]
        public String NDFFlag { get; set; }
        [DataMember(Order = 2)]
        public String Data_Value { get; set; }

        [DataMember(Order = 3)]
        public string StrikeMethod { get; set; }

        [DataMember(Order = 4)]
        public string ShiftLevelPct { get; set; }


        [DataMember(Order = 5)]
        public string ValidityTime { get; set; }

        /// <summary>
        /// MinStrike and MaxStrike are strings, so a range check must parse them first; comparing
        /// the text directly would order "9" after "10".
        /// </summary>
        [DataMember(Order = 6)]
        public string MinStrike { get; set; }

        [DataMember(Order = 7)]
        public string MaxStrike { get; set; }

        [DataMember(Order = 8)]
        public string ProductRiskRating { get; set; }
        [DataMember(Order = 9)]
        public String Code { get; set; }
    }
}
