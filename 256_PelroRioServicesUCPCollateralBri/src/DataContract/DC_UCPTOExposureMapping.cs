/*
 * A serializable record of 48 properties that a DataContractSerializer-based service can send or
 * receive as one message element. The class holds no logic: callers set and read properties, and
 * the serializer writes them in the sequence fixed by each DataMember Order, from 0 to 47. Only
 * the ID, template ID and sub-template ID are numeric; every other value, including amounts, rates
 * and dates, travels as text.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.UCPCollateralBridge.DataContract
{
    /// <summary>
    /// With no Name or Namespace given on the attribute, the contract name comes from the class
    /// name and its namespace from the CLR namespace, so renaming either changes what appears on
    /// the wire.
    /// </summary>
    [DataContract()]
    public class DC_UCPTOExposureMapping
    {
        /// <summary>
        /// Order values run from 0 to 47 with no gaps or repeats, and the serializer emits elements
        /// in that sequence, so renumbering or inserting a member in the middle changes the element
        /// order on the wire.
        /// </summary>
        [DataMember(Order = 0)]
        public long UEM_ID { get; set; }
        [DataMember(Order = 1)]
        public int UEM_Template_ID { get; set; }
        [DataMember(Order = 2)]
        public string UEM_Scheme { get; set; }
        [DataMember(Order = 3)]
        public string UEM_Template { get; set; }
        [DataMember(Order = 4)]
        public int UEM_Sub_Template_ID { get; set; }
        [DataMember(Order = 5)]
        public string UEM_Product { get; set; }
        [DataMember(Order = 6)]
        public string UEM_Link_No { get; set; }
        [DataMember(Order = 7)]
        public string UEM_Deal_ID { get; set; }
        [DataMember(Order = 8)]
        public string AccNo { get; set; }
        [DataMember(Order = 9)]
        public string Customer_ID { get; set; }
        [DataMember(Order = 10)]
        public string SysCode { get; set; }
        [DataMember(Order = 11)]
        public string Type { get; set; }
        [DataMember(Order = 12)]
        public string Master_id { get; set; }
        [DataMember(Order = 13)]
        public string Code { get; set; }
        [DataMember(Order = 14)]
        public string Reference { get; set; }
        [DataMember(Order = 15)]
        public string Currency { get; set; }
        /// <summary>
        /// Amount is a string, so no number format or culture is enforced here, and any conversion
        /// is left to the code that reads it.
        /// </summary>
        [DataMember(Order = 16)]
        public string Amount { get; set; }
        [DataMember(Order = 17)]
        public string Desc { get; set; }
        [DataMember(Order = 18)]
        public string ExchRate { get; set; }
        [DataMember(Order = 19)]
        public string HKDEqvAmt { get; set; }
        [DataMember(Order = 20)]
        public string Facility_Type { get; set; }
        [DataMember(Order = 21)]
        public string LiquidYN { get; set; }
        [DataMember(Order = 22)]
        public string Package_Number { get; set; }
        [DataMember(Order = 23)]
        public string Date1 { get; set; }
        [DataMember(Order = 24)]
        public string Date2 { get; set; }
        [DataMember(Order = 25)]
        public string Date3 { get; set; }
        [DataMember(Order = 26)]
        public string Date4 { get; set; }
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
        public string Char1 { get; set; }
        [DataMember(Order = 38)]
        public string Char2 { get; set; }
        [DataMember(Order = 39)]
        public string Char3 { get; set; }
        [DataMember(Order = 40)]
        public string Char4 { get; set; }
        [DataMember(Order = 41)]
        public string Char5 { get; set; }
        [DataMember(Order = 42)]
        public string Char6 { get; set; }
        [DataMember(Order = 43)]
        public string Char7 { get; set; }
        [DataMember(Order = 44)]
        public string Char8 { get; set; }
        [DataMember(Order = 45)]
        public string Char9 { get; set; }
        [DataMember(Order = 46)]
        public string Char10 { get; set; }
        /// <summary>
        /// A member added after this one keeps the existing element order only if it takes an Order
        /// of 48 or higher.
        /// </summary>
        [DataMember(Order = 47)]
        public string UCP_CollaterExposure { get; set; }

        /// <summary>
        /// DataContractSerializer does not call this constructor when it deserializes, so any setup
        /// added here will not run for incoming messages.
        /// </summary>
        public DC_UCPTOExposureMapping()
        {

        }
    }
}
