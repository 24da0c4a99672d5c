/*
 * Data contract for one historical rate row whose date, bid and ask are all strings, so
 * deserialization does no date or number parsing.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class HistoricalRatesDetails
    {
        [System.Runtime.Serialization.DataMember]
        public String Uploaded_Date { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String RSD_Bid_Rate { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String RSD_Ask_Rate { set; get; }
    }
}
