/*
 * Flat record holding one exposure deal row as forty-two auto-properties, each tagged with a
 * DataMember Order from 1 to 42 to fix the order of serialized members. No member has logic or
 * validation. Values are held exactly as set, and unset ones default to null for strings, zero for
 * numbers and DateTime.MinValue for dates.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.WhatIfSimulator
{
    public class DC_ExposureDeals
    {
        /// <summary>
        /// The explicit Order values fix the member sequence, so a new member appended after 42
        /// leaves every existing position unchanged.
        /// </summary>
        [DataMember(Order = 1)]
        public string expotype { get; set; }
        [DataMember(Order = 2)]
        public string ExpoRef { get; set; }
        [DataMember(Order = 3)]
        public string AccNo { get; set; }
        [DataMember(Order = 4)]
        public string Currency { get; set; }
        /// <summary>
        /// Single-precision float holds about seven significant digits, so an amount of 12345678.9
        /// is stored as 12345679.
        /// </summary>
        [DataMember(Order = 5)]
        public float ExpoAmt { get; set; }
        /// <summary>
        /// The nine date fields are non-nullable, so an unset date reads as DateTime.MinValue,
        /// never null.
        /// </summary>
        [DataMember(Order = 6)]
        public DateTime Date1 { get; set; }
        [DataMember(Order = 7)]
        public DateTime Date2 { get; set; }
         [DataMember(Order = 8)]
        public DateTime Date3 { get; set; }
         [DataMember(Order = 9)]
        public DateTime Date4 { get; set; }
         [DataMember(Order = 10)]
        public DateTime Date5 { get; set; }
         [DataMember(Order = 11)]
        public DateTime Date6 { get; set; }
        [DataMember(Order = 12)]
        public DateTime Date7 { get; set; }
         [DataMember(Order = 13)]
        public DateTime Date8 { get; set; }
        [DataMember(Order = 14)]
        public DateTime Date9 { get; set; }
        [DataMember(Order = 15)]
        public string char1 { get; set; }
        [DataMember(Order = 16)]
        public string char2 { get; set; }
        [DataMember(Order = 17)]
        public string char3 { get; set; }
        [DataMember(Order = 18)]
        public string char4 { get; set; }
        [DataMember(Order = 19)]
        public string char5 { get; set; }
        [DataMember(Order = 20)]
        public string char6 { get; set; }
        [DataMember(Order = 21)]
        public string char7 { get; set; }
        [DataMember(Order = 22)]
        public string char8 { get; set; }
        [DataMember(Order = 23)]
        public string char9 { get; set; }
        [DataMember(Order = 24)]
        public string char10 { get; set; }
        [DataMember(Order = 25)]
        public long Customer_id { get; set; }
        /// <summary>
        /// ExchRate is a double while the amount and price fields are float, so arithmetic that
        /// mixes them is carried out in double.
        /// </summary>
        [DataMember(Order = 26)]
        public double ExchRate { get; set; }
        /// <summary>
        /// Num1 to Num10 are strings, so any numeric content stays as text and callers must parse
        /// it.
        /// </summary>
        [DataMember(Order = 27)]
        public string Num1 { get; set; }
        [DataMember(Order = 28)]
        public string Num2 { get; set; }
        [DataMember(Order = 29)]
        public string Num3 { get; set; }
        [DataMember(Order = 30)]
        public string Num4 { get; set; }
        [DataMember(Order = 31)]
        public string Num5 { get; set; }
        [DataMember(Order = 32)]
        public string Num6 { get; set; }
        [DataMember(Order = 33)]
        public string Num7 { get; set; }
        [DataMember(Order = 34)]
        public string Num8 { get; set; }
        [DataMember(Order = 35)]
        public string Num9 { get; set; }
         [DataMember(Order = 36)]
        public string Num10 { get; set; }
         [DataMember(Order = 37)]
        public string sec_grp1 { get; set; }
         /// <summary>
         /// Mid_Price1 and pricecap are floats with the same roughly seven-digit precision as
         /// ExpoAmt.
         /// </summary>
         [DataMember(Order = 38)]
        public float Mid_Price1 { get; set; }
         [DataMember(Order = 39)]
        public float pricecap { get; set; }
         [DataMember(Order = 40)]
        public string facility_type { get; set; }
         [DataMember(Order = 41)]
        public long ed_id { get; set; }
         [DataMember(Order = 42)]
        public string Exposure_Code { get; set; }


    }
}
