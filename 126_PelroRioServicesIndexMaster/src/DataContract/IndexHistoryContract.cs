/*
 * Declares WCF data contracts for index fixing history: one shape for rows read back, one for rows
 * sent in to be saved, and a smaller date-and-value pair for chart points.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.IndexMaster.DataContract
{
    [DataContract]
    public class IndexHistoryDataContracts
    {
        [DataMember]
        public System.DateTime IH_Fixing_Date { get; set; }

        [DataMember]
        public string IH_Fixing_Value { get; set; }

        [DataMember]
        public System.DateTime IH_Updated_At { get; set; }

        [DataMember]
        public string IH_Updated_By { get; set; }

        [DataMember]
        public long IH_ID { get; set; }
    }

    /// <summary>
    /// The save shape carries the fixing date and value as text rather than as typed values, so the
    /// caller chooses the format they arrive in.
    /// </summary>
    [DataContract]
    public class IndexHistorySaveContracts
    {
        [DataMember]
        public string FixingDate { get; set; }

        [DataMember]
        public string FixingValue { get; set; }

        [DataMember]
        public string UserID { get; set; }

        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public long IM_ID { get; set; }
    }
     /// <summary>
     /// This shape holds only the two members needed for each chart point.
     /// </summary>
     [DataContract]
    public class FillChartDataContracts
    {
        [DataMember]
        public System.DateTime IH_Fixing_Date { get; set; }

        [DataMember]
        public string IH_Fixing_Value { get; set; }
    }
}
