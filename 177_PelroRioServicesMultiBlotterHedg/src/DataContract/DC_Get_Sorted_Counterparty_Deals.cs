/*
 * Holds one counterparty deal row. Amount, filler, rate and settlement date travel as strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class DC_Get_Sorted_Counterparty_Deals
    {
        [DataMember]
        public string Note_Deal_Id { get; set; }

        [DataMember]
        public string Nominal_Amt { get; set; }

        [DataMember]
        public string Filled_By { get; set; }

        [DataMember]
        public string Ind_Fx_Rate_MD { get; set; }

        /// <summary>
        /// Trade_Date is the only typed date here. If it is absent it becomes DateTime.MinValue,
        /// while Settlement_Date stays null.
        /// </summary>
        [DataMember]
        public DateTime Trade_Date { get; set; }

        [DataMember]
        public string Settlement_Date { get; set; }
    }
}
