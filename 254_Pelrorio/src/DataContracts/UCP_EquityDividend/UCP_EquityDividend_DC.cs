/*
 * Declares three serializable shapes. Exchange holds one name. Share pairs an int ID with a string
 * code. EqiDivGridData carries one grid row that mixes strings and DateTime values. The classes do
 * not refer to one another, so any link between a share code and a grid row's Code is made by the
 * code that fills them.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UCP_EquityDividend
{
    [DataContract]
    public class Exchange
    {
        [DataMember(Order = 1)]
        public string Exchange_Name { get; set; }
    }
    public class Share
    {
        [DataMember(Order = 1)]
        public int ID { get; set; }
        [DataMember(Order = 2)]
        public string Code { get; set; }
    }
    public class EqiDivGridData
    {
        [DataMember(Order = 1)]
        public string TypeAsset { get; set; }
        [DataMember(Order = 2)]
        public string Code { get; set; }
        [DataMember(Order = 3)]
        public string ndr_id { get; set; }
        [DataMember(Order = 4)]
        public string NDR_Dividend_Amt { get; set; }
        /// <summary>
        /// NDR_Ex_Dividend_Date, Date and DividendDaysTillMaturity are all non-nullable DateTime.
        /// An unset one is therefore sent as DateTime.MinValue rather than being left out, and a
        /// reader cannot tell it from a real value.
        /// </summary>
        [DataMember(Order = 5)]
        public DateTime NDR_Ex_Dividend_Date { get; set; }
        [DataMember(Order = 6)]
        public DateTime Date { get; set; }
        [DataMember(Order = 7)]
        public DateTime DividendDaysTillMaturity { get; set; }
        [DataMember(Order = 8)]
        public string Currency { get; set; }
    }
}
